/*
 * Every frame, reads saved level flags and activates the matching level buttons.
 */
using UnityEngine;

public class SAve_LEVEL : MonoBehaviour {
    public GameObject butv1, butv2, butv3, butv4, butv5, butv6;

    private void Update()
    {
        // Each key must hold its own number. A missing key reads as 0, so that button is left
        // unchanged. This script never hides a button.
        if (PlayerPrefs.GetInt("1Done") == 1)
        {
            butv1.SetActive(true);
            butv2.SetActive(true);

        }
        if (PlayerPrefs.GetInt("2Done") == 2)
        {
            butv3.SetActive(true);
        }

        if (PlayerPrefs.GetInt("3Done") == 3)
        {
            butv4.SetActive(true);
        }

        if (PlayerPrefs.GetInt("4Done") == 4)
        {
            butv5.SetActive(true);
        }

        if (PlayerPrefs.GetInt("5Done") == 5)
        {
            butv6.SetActive(true);
        }
    }
}
