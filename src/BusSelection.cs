/*
 * Runs the vehicle-selection screen. bus1 and bus2 show the matching ring and crane, save the
 * choice as PlayerPrefs "Car" (0 or 1) for ActiveCarSeleced to read, and record it in two flags.
 * selectButton shows the loading object and loads scene 2 when either flag is set; backButton
 * loads scene 0.
 */
using UnityEngine;
using GoogleMobileAds;

public class BusSelection : MonoBehaviour
{
    int cash;
    public AudioClip touch;
    public GameObject ring0;
    public GameObject ring1;
    bool vehicle0;
    bool vehicle1;
    public GameObject loading;
    public GameObject crane0;
    public GameObject crane1;
    public AudioClip slide;
    /// <summary>
    /// first stays false until bus1 has run once, so the automatic bus1 call from Start is silent
    /// and only later taps play the touch sound.
    /// </summary>
    bool first;

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

        }

        bus1();
    }

    void Update()
    {

    }

    public void bus1()
    {
        if (first)
        {
            GetComponent<AudioSource>().PlayOneShot(touch);
        }
        first = true;

        // The delayed AudioSource clip plays only when this ring was hidden, that is, when the
        // selection actually changes.
        if (!ring0.activeSelf)
        {
            GetComponent<AudioSource>().PlayDelayed(.25f);
        }
        ring0.SetActive(true);
        ring1.SetActive(false);

        crane0.SetActive(true);
        crane1.SetActive(false);
        PlayerPrefs.SetInt("Car", 0);
        vehicle0 = true;
        vehicle1 = false;
    }
    public void bus2()
    {
        if (!ring1.activeSelf)
        {
            GetComponent<AudioSource>().PlayDelayed(.25f);
        }
        GetComponent<AudioSource>().PlayOneShot(touch);
        ring0.SetActive(false);
        ring1.SetActive(true);

        crane0.SetActive(false);
        crane1.SetActive(true);
        PlayerPrefs.SetInt("Car", 1);

        vehicle0 = false;
        vehicle1 = true;
    }
    public void selectButton()
    {
        GetComponent<AudioSource>().PlayOneShot(touch);
        if (vehicle0)
        {
            loading.SetActive(true);
            Application.LoadLevel(2);
        }
        if (vehicle1)
        {
            loading.SetActive(true);
            Application.LoadLevel(2);
        }
    }
    public void backButton()
    {
        GetComponent<AudioSource>().PlayOneShot(touch);
        Application.LoadLevel(0);
    }
}
