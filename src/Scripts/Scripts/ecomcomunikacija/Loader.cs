/*
 * Loads the scene at build index scena, 3 by default, as soon as the object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour {

    public int scena = 3; //glavna scena

    void OnEnable()
    {
        SceneManager.LoadScene(scena);
    }
}
