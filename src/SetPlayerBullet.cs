/*
 * Passes MainBulletPrefab to the PlayerShot on the object tagged "Player" when SetBullet runs.
 * PlayerShot then clones that prefab for every shot.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mermi Çeşit Tipi
/// </summary>
public class SetPlayerBullet : MonoBehaviour
{
    #region ComponentObje Defines

    public GameObject MainBulletPrefab;

    #endregion

    #region Properties

    GameObject PlayerGameObject
    {
        get { return GameObject.FindGameObjectWithTag("Player"); }
    }

    #endregion
    void Start()
    {

    }

    void Update()
    {
    }

    public void SetBullet()
    {
        PlayerGameObject.GetComponent<PlayerShot>().SetBulletType(MainBulletPrefab);
    }
}
