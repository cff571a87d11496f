/*
 * Plays a starburst at a random scale between 0.5 and 1.2 and at speed AnimSpeed. It destroys
 * itself once the sprite "Starburst_63" is displayed.
 */
using UnityEngine;

public class StarburstAnim: MonoBehaviour {

    Animator Animasyon;
    public float AnimSpeed = 1.0f;

    // use this for initialization
    void Start () {
        float randsc = Random.Range(0.5f, 1.2f);
        gameObject.transform.localScale = new Vector3(randsc, randsc, randsc);
        Animasyon = GetComponent<Animator>();
        Animasyon.speed = AnimSpeed;
    }

    void Update()
    {
        if (GetComponent<SpriteRenderer>().sprite.name == "Starburst_63")
        {
            Destroy(gameObject);
        }
    }
}
