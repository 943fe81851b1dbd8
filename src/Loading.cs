/*
 * Waits one second, stores 0 under PlayerMenuToDisplay, saves the preferences and then loads the
 * MainGamePlay scene, in that order.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;


[System.Serializable]
public class Loading : MonoBehaviour
{
    public virtual void Start()
    {
        StartCoroutine(Loadnewlevel());
    }

    public virtual IEnumerator Loadnewlevel()
    {
        yield return new WaitForSeconds(1);
        PlayerPrefs.SetInt("PlayerMenuToDisplay",0);
        PlayerPrefs.Save();
        SceneManager.LoadScene("MainGamePlay");

    }
}
