/*
 * Drives the player ship's main gun and its upgrade display. Update compares multi-shot, damage
 * and speed with snapshots taken in Start and re-fades a label whenever its value changes. It then
 * sorts the stats into five-point bands for the progress bars and the shared BulletCesidi tier.
 * Last, it fires when no notification is showing and the cooldown in _canShoot has passed. Shoot
 * plays the tier's sound and spawns MultiBullet copies of CurrentBulletType in a fan, each
 * carrying DameBullet times FirePower. The multi-shot cap and FirePower both follow
 * LocalVariable.CurrentPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Programın oyuncuyla ilgili ateş edebilme fonksiyonlarını barındırır
/// Buradaki fonksiyonlar sayesinde ateş edilebilir
/// Ateş hızı, mermi sayısı, mermi çeşit bilgileri tutulur
/// </summary>
public class PlayerShot : MonoBehaviour
{
    /// <summary>
    /// Damage tier from 1 to 6. Update rewrites it before Shoot reads it in the same frame, and
    /// because it is static every instance shares it.
    /// </summary>
    public static int BulletCesidi = 0;
    public static int artideger = 0;
    public static string BulletCesitAdi;
    #region Variable

    /// <summary>
    /// Bütün multi çarpan - hız - demage toplamı 30 yapar demagenin max olması için
    /// </summary>
    private const float _maxDameBullet = 30;

    /// <summary>
    /// Sesler
    /// </summary>
    public GameObject SoundLaser1_Pref;
    public GameObject SoundLaser2_Pref;
    public GameObject SoundLaser3_Pref;
    public GameObject SoundLaser4_Pref;
    public GameObject SoundLaser5_Pref;
    public GameObject SoundLaser6_Pref;

    public Text TextMultiShot;
    public Text TextSpeedShot;
    public Text TextDameShot;

    [SerializeField]
    GameObject CurrentBulletType;
    
    /// <summary>
    /// Multi-shot cap, assigned only when the MultiBullet setter runs.
    /// </summary>
    private int _maxMultiBullet;

    /// <summary>
    /// Time.timeSinceLevelLoad of the last shot that passed the cooldown.
    /// </summary>
    private float _lastTimeShoot;
    #endregion

    #region Property

    // Aslında basit resim değiştirme gui var onun için kullanma burayı experiment amaçlı oynamak için var

    /// <summary>
    /// Ana gemideki saçılma sayısı
    /// </summary>
    int _multiBullet = 1;
    /// <summary>
    /// Assignments are clamped to 1 through a cap of 5, 8, 12 or 15 for player 1 to 4. For example,
    /// setting 10 while player 2 is selected stores 8. The field's starting value of 1 does not
    /// pass through this setter.
    /// </summary>
    public int MultiBullet
    {
        get
        {
            return _multiBullet;
        }
        set
        {
            //İsterseniz bu kısımlara sınırsız multi koyabilirsiniz
            if (LocalVariable.CurrentPlayer == 1)
            {
                _maxMultiBullet = 5;
            }
            else if (LocalVariable.CurrentPlayer == 2)
            {
                _maxMultiBullet = 8;
            }
            else if (LocalVariable.CurrentPlayer == 3)
            {
                _maxMultiBullet = 12;
            }
            else if (LocalVariable.CurrentPlayer == 4)
            {
                _maxMultiBullet = 15;
            }
            _multiBullet = Mathf.Clamp(value, 1, _maxMultiBullet);
        }

    }

    /// <summary>
    /// Ana gemideki mevcut mermi hasarı
    /// </summary>
    float _dameBullet = 1;
    /// <summary>
    /// Damage per bullet before FirePower is applied. Every assignment is clamped to
    /// 1.._maxDameBullet, so setting 0 stores 1 and setting 40 stores 30.
    /// </summary>
    public float DameBullet
    {
        get
        {
            return _dameBullet;
        }
        set
        {
            _dameBullet = Mathf.Clamp(value, 1, _maxDameBullet);
        }
    }


    /// <summary>
    /// Ana gemideki mermi hıızı
    /// </summary>
    int _bulletSpeed = 1;
    /// <summary>
    /// Unclamped. It shortens the firing interval in _canShoot and fills the speed bar, but bullet
    /// travel speed is fixed in Shoot.
    /// </summary>
    public int BulletSpeed
    {
        get
        {
            return _bulletSpeed;
        }
        set
        {
            _bulletSpeed = value;
        }
    }

    /// <summary>
    /// Ateş edilip edilmeme kontorlu
    /// </summary>
    private bool _canShoot
    {
        get
        {
            // The interval is 1.25 / (BulletSpeed + 1) seconds: speed 1 gives 0.625 s between
            // shots, and speed 3 gives 0.3125 s.
            float _shootFreq = (((1 / (float)(BulletSpeed + 1))) * 1.25f);
            if (Time.timeSinceLevelLoad - _lastTimeShoot >= _shootFreq)
            {
                // Reading this property restarts the cooldown when it returns true, so read it
                // only when a shot will follow, as Update does.
                _lastTimeShoot = Time.timeSinceLevelLoad;
                return true;
            }

            return false;
        }
    }

    /// Progress ile birlikte kullanılan text'lerin bulunduğu kısım /// 
    private GameObject MultiDeger
    {
        // These lookups search the scene by name on every access, and Update reads them several
        // times each frame.
        get
        {
            return GameObject.Find("MultiProgText");
        }
    }
    private GameObject MultiText
    {
        get
        {
            return GameObject.Find("MultiProgAdiText");
        }
    }

    private GameObject MultiBar
    {
        get
        {
            return GameObject.Find("MultiProgUst");
        }
    }

    private GameObject SpeedDeger
    {
        get
        {
            return GameObject.Find("SpeedProgText");
        }
    }
    private GameObject SpeedText
    {
        get
        {
            return GameObject.Find("SpeedProgAdiText");
        }
    }
    private GameObject SpeedBar
    {
        get
        {
            return GameObject.Find("SpeedProgUst");
        }
    }

    private GameObject DamageDeger
    {
        get
        {
            return GameObject.Find("DamaProgText");
        }
    }
    private GameObject DamageText
    {
        get
        {
            return GameObject.Find("DamaProgAdiText");
        }
    }
    private GameObject DamageBar
    {
        get
        {
            return GameObject.Find("DamaProgUst");
        }
    }

    #endregion

    #region Function

    /// <summary>
    /// Sets FirePower to 1, 1.25, 1.5 or 2 for the selected player. It also snapshots the three
    /// stats so the first Update does not treat them as changed.
    /// </summary>
    private void Start()
    {
        //Zırh multi etkisi oyunculara göre değişiyor..
        if (LocalVariable.CurrentPlayer == 1)
        {
            FirePower = 1;
        }
        else if (LocalVariable.CurrentPlayer == 2)
        {
            FirePower = 1.25f;
        }
        else if (LocalVariable.CurrentPlayer == 3)
        {
            FirePower = 1.5f;
        }
        else if (LocalVariable.CurrentPlayer == 4)
        {
            FirePower = 2;
        }
        EskiMulti = MultiBullet;
        EskiDamage = DameBullet;
        EskiSpeed = BulletSpeed;
    }

    //Aldığı buff inceleme
    int EskiMulti;
    float AlfaM = 0;
    int EskiSpeed;
    float AlfaS = 0;
    float EskiDamage;
    float AlfaD = 0;

    /// <summary>
    /// Yükseltmelere statik kontrolunu sağlar.
    /// </summary>
    int MultiMinBar;
    /// <summary>
    /// Bounds of the current five-point band, recomputed in Update to turn a stat into a bar fill
    /// and an xN label.
    /// </summary>
    int MultiMaxBar = 99;
    int SpeedMaxBar = 20;
    int DamaMinBar;
    int DamaMaxBar = 5;

    private float FirePower;

    private void Update()
    {
        // When a value changes, its label's alpha drops to zero. It is then raised by 0.012 every
        // frame until it reaches 1, which fades the label back in.
        if (EskiMulti != MultiBullet) //Deger degisiyor mu degismiyor mu... kontrol.
        {
            MultiText.GetComponent<Text>().color = new Color(255, 255, 255, 000);
            EskiMulti = MultiBullet; //degistiyse eskisini yaziyoruz..
        }
        // Alpha rises by 0.012 per frame, so a fade from 0 takes 84 frames (84 × 0.012 = 1.008).
        AlfaM = MultiText.GetComponent<Text>().color.a;
        if (AlfaM < 1)
        {
            AlfaM = AlfaM + 0.012f;
            MultiText.GetComponent<Text>().color = new Color(255, 255, 255, AlfaM);
        }

        if (EskiDamage != DameBullet) //Deger degisiyor mu degismiyor mu... kontrol.
        {
            DamageText.GetComponent<Text>().color = new Color(255, 255, 255, 000);
            EskiDamage = DameBullet; //degistiyse eskisini yaziyoruz..
        }
        AlfaD = DamageText.GetComponent<Text>().color.a;
        if (AlfaD < 1)
        {
            AlfaD = AlfaD + 0.012f;
            DamageText.GetComponent<Text>().color = new Color(255, 255, 255, AlfaD);
        }

        if (EskiSpeed != BulletSpeed) //Deger degisiyor mu degismiyor mu... kontrol.
        {
            SpeedText.GetComponent<Text>().color = new Color(255, 255, 255, 000);
            EskiSpeed = BulletSpeed; //degistiyse eskisini yaziyoruz..
        }
        AlfaS = SpeedText.GetComponent<Text>().color.a;
        if (AlfaS < 1)
        {
            AlfaS = AlfaS + 0.012f;
            SpeedText.GetComponent<Text>().color = new Color(255, 255, 255, AlfaS);
        }

        // DameBullet is clamped to 1..30, so exactly one branch matches. For example, 12 falls in
        // the 10-15 band and gives tier 3.
        if (DameBullet <= 5)
        {
            DamaMinBar = 0;
            DamaMaxBar = 5;
            BulletCesidi = 1;
        }
        else if (DameBullet <= 10)
        {
            DamaMinBar = 5;
            DamaMaxBar = 10;
            BulletCesidi = 2;
        }
        else if (DameBullet <= 15)
        {
            DamaMinBar = 10;
            DamaMaxBar = 15;
            BulletCesidi = 3;
        }
        else if (DameBullet <= 20)
        {
            DamaMinBar = 15;
            DamaMaxBar = 20;
            BulletCesidi = 4;
        }
        else if (DameBullet <= 25)
        {
            DamaMinBar = 20;
            DamaMaxBar = 25;
            BulletCesidi = 5;
        }
        else if (DameBullet <= _maxDameBullet)
        {
            DamaMinBar = 25;
            DamaMaxBar = 30;
            BulletCesidi = 6;
        }

        // Same banding for multi-shot. With the setter's highest cap of 15, only the first three
        // bands are reached.
        if (MultiBullet <= 5)
        {
            MultiMinBar = 0;
            MultiMaxBar = 5;
        }
        else if (MultiBullet <= 10)
        {
            MultiMinBar = 5;
            MultiMaxBar = 10;
        }
        else if (MultiBullet <= 15)
        {
            MultiMinBar = 10;
            MultiMaxBar = 15;
        }
        else if (MultiBullet <= 20)
        {
            MultiMinBar = 15;
            MultiMaxBar = 20;
        }
        else if (MultiBullet <= 25)
        {
            MultiMinBar = 20;
            MultiMaxBar = 25;
        }
        else if (MultiBullet <= 30)
        {
            MultiMinBar = 25;
            MultiMaxBar = 30;
        }

        // The label is the band's upper bound divided by 5 using integer division, and the fill is
        // progress within the band. MultiBullet 7 gives "x2" and a fill of (7 - 5) / 5 = 0.4.
        MultiDeger.GetComponent<Text>().text = "x" + (MultiMaxBar / 5).ToString();
        MultiBar.GetComponent<Image>().fillAmount = ((float)MultiBullet - MultiMinBar) / (MultiMaxBar - MultiMinBar);

        SpeedDeger.GetComponent<Text>().text = (BulletSpeed).ToString();
        // Speed has no bands: the fill is BulletSpeed / 20, so speed 10 fills half the bar.
        SpeedBar.GetComponent<Image>().fillAmount = ((float)BulletSpeed / SpeedMaxBar);

        DamageDeger.GetComponent<Text>().text = "x" + (DamaMaxBar / 5).ToString();
        // Damage 12 gives "x3" and a fill of (12 - 10) / 5 = 0.4. At exactly 15 the fill is 1.
        DamageBar.GetComponent<Image>().fillAmount = (DameBullet - DamaMinBar) / (DamaMaxBar - DamaMinBar);


        // Firing is automatic. _canShoot is not evaluated while a notification shows, so its
        // cooldown is not consumed then.
        if (!Notification.NotificationShowing)
        {
            if (_canShoot)
            {
                Shoot();
            }
        }
    }

   /// <summary>
   /// The "00" format pads to two digits and rounds the float damage, so 5 becomes "05" and 12.6
   /// becomes "13".
   /// </summary>
   void UpdateText()
    {
        TextMultiShot.text = MultiBullet.ToString("0");
        TextSpeedShot.text = BulletSpeed.ToString("00");
        TextDameShot.text = DameBullet.ToString("00");
    }

    #endregion

    #region MainGun Function

    /// <summary>
    /// Ana geminin ateş edebilmesini sağlar
    /// </summary>
    /// <param name="bulletType">Ateş edeceği mermi prefabı</param>
    public void SetBulletType(GameObject bulletType)
    {
        // Every later shot clones this prefab, and it needs Bullet_Main and BulletMove components
        // for Shoot to configure.
        CurrentBulletType = bulletType;
    }

    /// <summary>
    /// Ana geminin ateş fonksiyonu
    /// </summary>
    void Shoot()
    {
        // The sound follows the tier set in Update. A tier outside 1..6 plays nothing.
        if (BulletCesidi == 1)
        {
            //ses
            Instantiate(SoundLaser1_Pref);
        }
        else if (BulletCesidi == 2)
        {
            //ses
            Instantiate(SoundLaser2_Pref);
        }
        else if (BulletCesidi == 3)
        {
            //ses
            Instantiate(SoundLaser3_Pref);
        }
        else if (BulletCesidi == 4)
        {
            //ses
            Instantiate(SoundLaser4_Pref);
        }
        else if (BulletCesidi == 5)
        {
            //ses
            Instantiate(SoundLaser5_Pref);
        }
        else if (BulletCesidi == 6)
        {
            //ses
            Instantiate(SoundLaser6_Pref);
        }
        for (int i = 0; i < MultiBullet; i++)
        {
            //Dereceden dönme kısmı açılıı sadece
            float _degree = 10;
            // Centres the fan on 0 degrees with 10 degrees between bullets. Three bullets give an
            // offset of -1 and angles -10, 0, 10; four give -1.5 and angles -15, -5, 5, 15.
            float _bulletDirection = ((1 - MultiBullet) / 2f);
            float _bulletDirectionFinal = (_bulletDirection + i) * _degree;
            GameObject _bulletPrefab = Instantiate(CurrentBulletType, transform.position, Quaternion.Euler(0, 0, _bulletDirectionFinal)) as GameObject;

            // Damage is scaled by FirePower, e.g. 10 × 1.5 = 15 for player 3. Speed is fixed at
            // 11.
            _bulletPrefab.GetComponent<Bullet_Main>().Setup(DameBullet * FirePower);
            _bulletPrefab.GetComponent<BulletMove>().Setup(110 / 10f); // bullet speed biraz azaltıldı
        }
    }

    #endregion


}
