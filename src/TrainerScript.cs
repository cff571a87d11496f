/*
 * Counts button clicks and slides YatayImage horizontally in a loop. Start hooks the button and
 * schedules YatayMove every 0.05 seconds. Each tick moves the image right by YataySpeed until it
 * passes YatayStopPositionX, then holds briefly and snaps it back to YatayStartPositionX.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainerScript : MonoBehaviour
{

    public GameObject YatayImage;

    public float YatayStartPositionX;
    public float YatayStopPositionX;
    public float YataySpeed;

    /// <summary>
    /// Hold countdown past the stop point. It starts at 0, so the first hold lasts two ticks; later
    /// holds last seven ticks (5 down to -1, then reset), about 0.35 s.
    /// </summary>
    int delay;
    int Step = 0;

    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(()=>{
            Debug.Log("ButanBasıldı.");
            StepUp();
        });
        InvokeRepeating("YatayMove", 0, 0.05f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void YatayMove()
    {
        Vector3 YatayImageLokalPosition;
        YatayImageLokalPosition = YatayImage.gameObject.GetComponent<Transform>().transform.localPosition;

        if (YatayImageLokalPosition.x > YatayStopPositionX)
        {
            if (delay >= 0)
            {
                delay -= 1;
            }
            else
            {
                delay = 5;
                YatayImage.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(YatayStartPositionX, YatayImageLokalPosition.y, YatayImageLokalPosition.z);
            }
        }
        else
        {
            YatayImage.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(YatayImageLokalPosition.x + YataySpeed, YatayImageLokalPosition.y, YatayImageLokalPosition.z);
        }
    }

    public void StepUp()
    {
        Debug.Log("Buton");
        Step += 1;
    }
}
